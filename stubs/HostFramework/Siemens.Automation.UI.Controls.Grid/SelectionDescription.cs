// Part of the stand-in for the host framework.

using System.Linq;

namespace Siemens.Automation.UI.Controls.Grid
{
    public class SelectionDescription
    {
        public dynamic ColumnIdentifiers { get; set; }

        /// <summary>The rows of the area.</summary>
        public dynamic RowIdentifiers { get; set; } = new object[0];

        public bool ContainsRowIdentifier(object row) => ((object[])RowIdentifiers ?? new object[0]).Contains(row);
    }
}

// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.Grid
{
    /// <summary>A row of a grid: the object it shows.</summary>
    public class Row
    {
        public object Identifier { get; set; }
    }
}

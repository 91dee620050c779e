// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.Grid
{
    public interface ITextGridFormatter
    {
        dynamic RowCount { get; set; }
        dynamic ColumnCount { get; set; }
        dynamic Close(params object[] args);
        dynamic GetTextAt(params object[] args);
    }
}

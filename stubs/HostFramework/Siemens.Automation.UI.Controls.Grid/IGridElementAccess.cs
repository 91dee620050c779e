// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.Grid
{
    public interface IGridElementAccess
    {
        IColumnAccess Columns { get; set; }
        dynamic ReferenceCell { get; set; }
        dynamic HitTest(params object[] args);
    }
}

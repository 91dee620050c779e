// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls.Grid
{
    public interface IViewData : IServiceProvider
    {
        dynamic IndexFromRow(params object[] args);
        int GetRowCount();
        object RowFromIndex(int index);
        dynamic ExpandAllRows(params object[] args);
        dynamic CollapseAllRows(params object[] args);
    }
}

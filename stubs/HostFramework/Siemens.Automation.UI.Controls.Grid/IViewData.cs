// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls.Grid
{
    public interface IViewData
    {
        dynamic IndexFromRow(params object[] args);
        dynamic GetRowCount(params object[] args);
        dynamic RowFromIndex(params object[] args);
        dynamic ExpandAllRows(params object[] args);
    }
}

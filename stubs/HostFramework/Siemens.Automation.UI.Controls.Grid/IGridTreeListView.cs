// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls.Grid
{
    public interface IGridTreeListView
    {
        dynamic ExpandRow(params object[] args);
        dynamic ExpandAllRows(params object[] args);
    }
}

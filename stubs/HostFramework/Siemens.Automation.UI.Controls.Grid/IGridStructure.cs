// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls.Grid
{
    public interface IGridStructure
    {
        dynamic Body { get; set; }
        dynamic ColumnHeader { get; set; }
    }
}

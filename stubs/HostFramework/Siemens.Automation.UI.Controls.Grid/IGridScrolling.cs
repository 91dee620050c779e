// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls.Grid
{
    public interface IGridScrolling
    {
        event EventHandler HorizontalScrollbarActiveChanged;
        dynamic HorizontalScrollbarActive { get; set; }
        dynamic ScrollBarThickness { get; set; }
    }
}

// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls.Grid
{
    public interface IGrid
    {
        dynamic SelectionManager { get; set; }
        dynamic Columns { get; set; }
        dynamic GridData { get; set; }
        dynamic Rows { get; set; }
        dynamic ReferenceCell { get; set; }
        dynamic Body { get; set; }
        dynamic BaseControl { get; set; }
        dynamic DoOperation(params object[] args);
        dynamic HitTest(params object[] args);
    }
}

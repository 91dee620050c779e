// Part of the stand-in for the host framework.

using System;
namespace Siemens.Automation.UI.Controls.Grid
{
    public interface IGrid : IGridElementAccess, IServiceProvider
    {        GridBody Body { get; }

        SelectionManager SelectionManager { get; }

        IColumnAccess Columns { get; set; }

        IViewData GridData { get; }

        dynamic Rows { get; set; }

        dynamic ReferenceCell { get; set; }

        System.Windows.Forms.Control BaseControl { get; }

        dynamic DoOperation(params object[] args);

        dynamic HitTest(params object[] args);
    }
}

/*
 * Factory that builds the browsable grid control and returns it as an IGrid.
 */
using Siemens.Automation.UI.Controls.Grid;


namespace Siemens.Welrator.OpcUa.UserInterface.GridFactory
{
    internal interface IGridFactory
    {
        IGrid CreateBrowsableGrid();
    }
}

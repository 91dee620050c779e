/*
 * Keeps StringCellEditor behavior but overrides editor control creation to return null instead of
 * a control.
 */
using System.Windows.Forms;
using Siemens.Automation.UI.Controls.Grid;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories
{
/// <summary>
/// The ToolTip class.
/// </summary>
internal class ToolTipCellEditor : StringCellEditor
{
    

    protected override Control CreateEditorControl()
    {
        return null;
    }
}
}

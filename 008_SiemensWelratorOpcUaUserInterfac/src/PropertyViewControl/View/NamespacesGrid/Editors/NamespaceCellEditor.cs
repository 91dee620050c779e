/*
 * Defines a string cell editor that supplies no editor control, as CreateEditorControl returns
 * null.
 */
using System.Windows.Forms;
using Siemens.Automation.UI.Controls.Grid;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.Editors
{
    class NamespaceCellEditor : StringCellEditor
    {
        protected override Control CreateEditorControl()
        {
            return null;

        }
    }
}

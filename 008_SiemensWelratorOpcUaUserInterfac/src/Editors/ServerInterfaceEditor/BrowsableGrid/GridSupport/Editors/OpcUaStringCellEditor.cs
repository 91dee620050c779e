/*
 * A string cell editor whose CreateEditorControl returns null instead of an editor control.
 */
using Siemens.Automation.UI.Controls.Grid;
using System.Windows.Forms;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport.Editors
{
   class OpcUaStringCellEditor : StringCellEditor
   {
      protected override Control CreateEditorControl()
      {
         return null;
      }
   }
}

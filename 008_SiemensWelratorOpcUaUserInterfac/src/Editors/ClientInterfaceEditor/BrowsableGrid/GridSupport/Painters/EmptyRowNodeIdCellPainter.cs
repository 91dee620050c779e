/*
 * Paints a string cell whose text color getter always reports gray, whatever value was assigned.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.Painters
{
  using System.Drawing;
  using Automation.UI.Controls.Grid;

  internal class EmptyRowNodeIdCellPainter : StringCellPainter
  {
    /// <summary>
    /// The setter still passes the value to the base painter, but this getter never returns it.
    /// </summary>
    public sealed override Color ForeColor
    {
      get
      {
        return Color.Gray;
      }
      set
      {
        base.ForeColor = value;
      }
    }
  }
}

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.Painters
{
  using Automation.UI.Controls.Grid;

  /// <summary>
  /// Background is online colour when online, otherwise normal colour.
  /// </summary>
  internal class OpcUaStringCellPainter : StringCellPainter
  {
    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="OpcUaStringCellPainter"/> class.
    /// </summary>
    /// <param name="isOnline">The is online.</param>
    public OpcUaStringCellPainter(bool isOnline)
    {
      BackColor = CellColors.NormalColor;

      if (isOnline)
      {
        BackColor = CellColors.OnlineColor;
      }
    }
    #endregion
  }
}

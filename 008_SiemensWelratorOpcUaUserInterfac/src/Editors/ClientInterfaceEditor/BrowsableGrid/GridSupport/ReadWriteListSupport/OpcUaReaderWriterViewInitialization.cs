/*
 * Sets up the reader/writer grid layout. It names the grid for accessibility, docks it to fill its
 * parent, enables cell-range selection and dropping, and fixes the row header width at 38. A null
 * grid throws ArgumentNullException before anything is changed.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.ReadWriteListSupport
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using Automation.FrameApplication.BrowsableGridSupport;
  using Automation.UI.Controls.Grid;
  using SelectionMode = Siemens.Automation.UI.Controls.Grid.SelectionMode;

  internal class OpcUaReaderWriterViewInitialization : IInitializationSupport
  {
    #region Fields
    /// <summary>
    /// The same identifier is used for both the control name and the accessible name.
    /// </summary>
    private const string s_AccName = "OpcUa_ReaderWriterGrid_06AE0C2E-EF96-4D10-8486-352D93D4EE57";
    #endregion

    #region Interface
    #region Public methods
    public void SetLayout(Grid grid)
    {
      if (grid == null)
      {
        throw new ArgumentNullException("grid");
      }

      grid.Name = s_AccName;
      grid.AccessibleName = s_AccName;
      grid.BaseControl.Location = new Point(0, 0);
      grid.BaseControl.Dock = DockStyle.Fill;
      grid.SelectionManager.SelectionMode = Automation.UI.Controls.Grid.SelectionMode.CellRange;
      grid.Body.GridLayout.WholeHorizontalRoom = true;
      grid.Body.GridViewMode = ViewMode.LeftBorderOnly;
      grid.RowHeader.GridLayout.ColumnWidth = 38;
      grid.AllowDrop = true;
    }
    #endregion
    #endregion
  }
}

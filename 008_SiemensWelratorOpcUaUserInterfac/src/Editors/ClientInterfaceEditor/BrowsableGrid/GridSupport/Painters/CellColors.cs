/*
 * Supplies the colors the grid cell painters choose from by row state. Online, error and normal
 * are fixed RGB values, while the insert-new text color comes from the current default theme.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.Painters
{
  using System.Drawing;
  using Automation.UI.Theming;

  internal static class CellColors
  {
    #region Interface
    internal static Color OnlineColor
    {
      get
      {
        return Color.FromArgb(233, 218, 195);
      }
    }

    internal static Color ErrorColor
    {
      get
      {
        return Color.FromArgb(255, 193, 207);
      }
    }

    internal static Color NormalColor
    {
      get
      {
        return Color.FromArgb(240, 240, 240);
      }
    }

    /// <summary>
    /// Read from ThemeManager on every access, so it follows whichever default theme is active at
    /// that moment.
    /// </summary>
    internal static Color InsertNewTextColor
    {
      get
      {
        return ThemeManager.Instance.DefaultTheme.Color.FontDefaultInput;
      }
    }
    #endregion
  }
}

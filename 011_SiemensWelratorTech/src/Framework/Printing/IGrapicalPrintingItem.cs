using System.Windows.Forms;

namespace Siemens.Welrator.Tech.Framework.Printing
{
  /// <summary>
  /// One printed page of a technology object: the control that is drawn and its caption.
  /// </summary>
  public interface IGrapicalPrintingItem
  {
    /// <summary>
    /// The control drawn on the page.
    /// </summary>
    Control control { get; }

    /// <summary>
    /// The caption printed above the control.
    /// </summary>
    string Caption { get; }
  }
}

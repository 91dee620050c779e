using System.Windows.Forms;

namespace Siemens.Welrator.Tech.Framework.Printing
{
  /// <summary>
  /// A printed page given by its control and caption.
  /// </summary>
  public class PrintItems : IGrapicalPrintingItem
  {
    /// <inheritdoc />
    public Control control { get; set; }

    /// <inheritdoc />
    public string Caption { get; set; }
  }
}

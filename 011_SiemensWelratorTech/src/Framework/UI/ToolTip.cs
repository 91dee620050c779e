using Siemens.Automation.Basics;

namespace Siemens.Welrator.Tech.Framework.UI
{
  /// <summary>
  /// The tool tip of a property: its text and, where given, the text of the cascaded (longer) tip.
  /// </summary>
  public class ToolTip
  {
    public ToolTip(MultiLanguageString text, MultiLanguageString cascadedText = null)
    {
      Text = text;
      CascadedText = cascadedText;
    }

    public MultiLanguageString Text { get; }

    public MultiLanguageString CascadedText { get; }

    public override string ToString() => Text?.ToString();
  }
}

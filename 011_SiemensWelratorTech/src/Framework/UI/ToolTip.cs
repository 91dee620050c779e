using Siemens.Automation.Basics;

namespace Siemens.Welrator.Tech.Framework.UI
{
  /// <summary>
  /// The tool tip of a property: its text and the id of its help topic.
  /// </summary>
  public class ToolTip
  {
    public ToolTip(MultiLanguageString text, MultiLanguageString helpId = null)
    {
      Text = text;
      HelpId = helpId;
    }

    public MultiLanguageString Text { get; }

    public MultiLanguageString HelpId { get; }

    public override string ToString() => Text?.ToString() ?? string.Empty;
  }
}

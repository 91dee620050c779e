using Siemens.Automation.Basics;

namespace Siemens.Welrator.Tech.Framework.UI
{
  /// <summary>
  /// The tooltip of a property: its text and the help id behind it.
  /// </summary>
  public class ToolTip
  {
    public ToolTip(MultiLanguageString text, MultiLanguageString helpId)
    {
      Text = text;
      HelpId = helpId;
    }

    public MultiLanguageString Text { get; }

    public MultiLanguageString HelpId { get; }

    public override string ToString()
    {
      return Text != null ? Text.ToString() : string.Empty;
    }
  }
}

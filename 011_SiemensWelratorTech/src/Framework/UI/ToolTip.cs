using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Tech.Framework.UI
{
  /// <summary>
  /// The tool tip of a property: its text and the id of its help topic.
  /// </summary>
  public class ToolTip : IToolTipServiceProvider
  {
    public ToolTip(MultiLanguageString text, MultiLanguageString helpId = null)
    {
      Text = text;
      HelpId = helpId;
    }

    public MultiLanguageString Text { get; }

    public MultiLanguageString HelpId { get; }

    public MultiLanguageString MultiLanguageToolTipText => Text;

    /// <summary>
    /// The cascaded information of the tool tip: the help topic.
    /// </summary>
    public MultiLanguageString MultiLanguageCascadedInfo => HelpId;

    public Dictionary<string, System.IO.Stream> ImageStreams { get; } = new Dictionary<string, System.IO.Stream>();

    public int ToolTipWidth => 0;

    public override string ToString() => Text?.ToString() ?? string.Empty;
  }
}

/*
 * Carries a property's tooltip for the tooltip service. The text serves as the tooltip text and
 * the help id as the cascaded info. The image map starts empty and the width is fixed at 0.
 */
using System.Collections.Generic;
using System.IO;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Tech.Framework.UI
{
  /// <summary>
  /// The tooltip of a property: its text and the help id behind it.
  /// </summary>
  public class ToolTip : IToolTipServiceProvider
  {
    /// <summary>
    /// Leaves the help id null, so the cascaded info is null.
    /// </summary>
    public ToolTip(MultiLanguageString text)
      : this(text, null)
    {
    }

    public ToolTip(MultiLanguageString text, MultiLanguageString helpId)
    {
      Text = text;
      HelpId = helpId;
    }

    public MultiLanguageString Text { get; }

    public MultiLanguageString HelpId { get; }

    public MultiLanguageString MultiLanguageToolTipText => Text;

    public MultiLanguageString MultiLanguageCascadedInfo => HelpId;

    public Dictionary<string, Stream> ImageStreams { get; } = new Dictionary<string, Stream>();

    public int ToolTipWidth => 0;

    public override string ToString()
    {
      // A null text gives an empty string.
      return Text != null ? Text.ToString() : string.Empty;
    }
  }
}

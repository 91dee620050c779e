// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.Basics.DataBinding
{
    public interface IToolTipServiceProvider
    {
        MultiLanguageString MultiLanguageToolTipText { get; }
        MultiLanguageString MultiLanguageCascadedInfo { get; }
        Dictionary<string, System.IO.Stream> ImageStreams { get; }
        int ToolTipWidth { get; }
    }
}

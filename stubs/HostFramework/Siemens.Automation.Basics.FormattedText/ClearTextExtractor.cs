// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.FormattedText
{
    public static class ClearTextExtractor
    {
        public static bool IsLikeXml(string text) => text != null && text.TrimStart().StartsWith("<", StringComparison.Ordinal);
    }
}

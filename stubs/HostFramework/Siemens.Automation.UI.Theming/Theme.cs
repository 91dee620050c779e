// Part of the stand-in for the host framework.
using System.Drawing;

namespace Siemens.Automation.UI.Theming
{
    /// <summary>The fonts and colors of the user interface.</summary>
    public class Theme
    {
        public ThemeFonts Font { get; } = new ThemeFonts();

        public ThemeColors Color { get; } = new ThemeColors();

        public class ThemeFonts
        {
            public System.Drawing.Font Default { get; } = SystemFonts.DefaultFont;
        }

        public class ThemeColors
        {
            public System.Drawing.Color Dialog { get; } = SystemColors.Control;

            public System.Drawing.Color DialogDark { get; } = SystemColors.ControlDark;

            public System.Drawing.Color PortalContent { get; } = SystemColors.ControlText;
        }
    }
}

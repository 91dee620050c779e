// Part of the stand-in for the host framework.
using System.Drawing;

namespace Siemens.Automation.UI.Theming
{
    public class Theme
    {
        public ThemeFont Font { get; } = new ThemeFont();

        public ThemeBrush Brush { get; } = new ThemeBrush();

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

            public System.Drawing.Color Font { get; } = SystemColors.ControlText;

            public System.Drawing.Color Error { get; } = System.Drawing.Color.Red;

            public System.Drawing.Color TreeBody { get; } = SystemColors.Window;

            public System.Drawing.Color FontDefaultInput { get; } = SystemColors.WindowText;
        }
    }
}

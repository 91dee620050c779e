// Part of the stand-in for the host framework.
using System;
using System.Drawing;

namespace Siemens.Automation.UI.Theming
{
    /// <summary>The fonts and colours of a theme.</summary>
    public class Theme
    {
        public dynamic Font { get; set; } = new ThemeFonts();

        public dynamic Color { get; set; } = new ThemeColors();

        /// <summary>The fonts of the theme, all derived from the system's default font.</summary>
        public class ThemeFonts
        {
            private static readonly System.Drawing.Font s_Default = SystemFonts.DefaultFont;

            public System.Drawing.Font Default => s_Default;
            public System.Drawing.Font Normal => s_Default;
            public System.Drawing.Font Small => new System.Drawing.Font(s_Default.FontFamily, s_Default.Size - 1);
            public System.Drawing.Font BitKnobLabel => Small;
            public System.Drawing.Font PVCHeadlineLV1 => new System.Drawing.Font(s_Default, FontStyle.Bold);
            public System.Drawing.Font PVCHeadlineLV2 => s_Default;
            public System.Drawing.Font DialogHeadlineLV1 => new System.Drawing.Font(s_Default, FontStyle.Bold);
        }

        /// <summary>The colours of the theme, from the system's colours.</summary>
        public class ThemeColors
        {
            public System.Drawing.Color FontDefaultInput => SystemColors.WindowText;
            public System.Drawing.Color Background => SystemColors.Control;
            public System.Drawing.Color Dialog => SystemColors.Control;
            public System.Drawing.Color DialogDark => SystemColors.ControlDark;
            public System.Drawing.Color Enabled => SystemColors.ControlText;
            public System.Drawing.Color PortalContent => SystemColors.Window;
        }
    }
}
